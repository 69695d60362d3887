#!/usr/bin/env bash
# Starts the cloud stand-in on 127.0.0.1:<port> (default 8443); the program reaches it through the App.config settings
# CLOUD_BASE_URL=http://127.0.0.1:<port>/staging, COGNITO_URL=http://127.0.0.1:<port>/cognito/,
# CLOUD_TOKENS_PROD_URL / CLOUD_TOKENS_NONPROD_URL=http://127.0.0.1:<port>/v1/tokens, CLOUD_GATEWAY_URL=http://127.0.0.1:<port>/v2,
# CLOUD_FILES_URL=http://127.0.0.1:<port>/v1. CLOUD_DATA_DIR (default stubs/cloud/data) holds users.json and the served files;
# CLOUD_SESSION_SECONDS (default 3600) is the lifetime of the session credentials the token service hands out.
exec python3 "$(dirname "$0")/cloud_standin.py" "${1:-8443}"
